-- The content database's data: statuses, the site, its content fields, a CMS user and the content.

INSERT INTO STATUS_TYPE (STATUS_TYPE_ID, SITE_ID, STATUS_TYPE_NAME, WEIGHT, DESCRIPTION) VALUES (157, 42, 'Published', 100, 'Published');

INSERT INTO site (site_id, live_url, live_url_rel, stage_url, stage_url_rel, upload_url, upload_url_rel, upload_dir)
VALUES (42, 'http://127.0.0.1/', '/', 'http://127.0.0.1/', '/', 'http://127.0.0.1/upload/', '/upload/', 'upload/');

INSERT INTO content_attribute (attribute_id, content_id, site_id, attribute_name) VALUES
(1803, 431, 42, 'Title'),
(1805, 431, 42, 'AuthUser'),
(1806, 431, 42, 'GuestUser'),
(1808, 431, 42, 'OrderBy'),
(1810, 431, 42, 'IsActiv'),
(1811, 431, 42, 'RelationPosition'),
(1836, 431, 42, 'RelationMasterPage'),
(1804, 432, 42, 'Title'),
(1823, 432, 42, 'RelationMasterPage'),
(1841, 432, 42, 'PageName'),
(1807, 433, 42, 'Title'),
(1813, 434, 42, 'Title'),
(1814, 434, 42, 'RelationPage'),
(1815, 434, 42, 'OrderBy'),
(1816, 435, 42, 'FirstName'),
(1817, 435, 42, 'MiddleName'),
(1818, 435, 42, 'LastName'),
(1819, 435, 42, 'Email'),
(1820, 435, 42, 'Login'),
(1847, 435, 42, 'Phone'),
(1849, 435, 42, 'Region'),
(1850, 435, 42, 'Form'),
(1851, 435, 42, 'Company'),
(1852, 435, 42, 'INN'),
(1853, 435, 42, 'City'),
(1854, 435, 42, 'Street'),
(1855, 435, 42, 'House'),
(1856, 435, 42, 'DopInfo'),
(1857, 435, 42, 'RegDate'),
(1858, 435, 42, 'Comment'),
(1859, 435, 42, 'Adress'),
(1860, 435, 42, 'IsEmailConfirmed'),
(1861, 435, 42, 'IsSubscriber'),
(1862, 435, 42, 'FullProfile'),
(1863, 435, 42, 'FormReferense'),
(1864, 435, 42, 'UserId'),
(1865, 435, 42, 'File'),
(1866, 435, 42, 'Index'),
(1822, 436, 42, 'Title'),
(1827, 439, 42, 'Title'),
(1829, 440, 42, 'Title'),
(1830, 440, 42, 'AuthUser'),
(1831, 440, 42, 'GuestUser'),
(1832, 440, 42, 'OrderBy'),
(1833, 440, 42, 'IsActiv'),
(1834, 440, 42, 'RelationPage'),
(1837, 440, 42, 'RelationPosition'),
(1840, 440, 42, 'RelationControls'),
(1838, 441, 42, 'Title'),
(1839, 442, 42, 'Title'),
(1868, 443, 42, 'Title'),
(1869, 443, 42, 'Phone'),
(1870, 443, 42, 'Email'),
(1871, 443, 42, 'URL'),
(1872, 443, 42, 'RelationAgencyCity'),
(1844, 444, 42, 'Title'),
(1845, 444, 42, 'Parent'),
(1846, 445, 42, 'Title'),
(1867, 446, 42, 'AgencyCity'),
(1873, 447, 42, 'Title'),
(1874, 447, 42, 'ParentId'),
(1875, 447, 42, 'Text'),
(1876, 447, 42, 'IsContainer'),
(1877, 447, 42, 'SortOrder');

-- Content items: each row of a CONTENT table has its content_item (ids kept apart by content).
INSERT INTO content_item (content_item_id, content_id) VALUES
(1, 436),
(2, 436),
(3, 436),
(10, 432),
(11, 432),
(12, 432),
(13, 432),
(14, 432),
(15, 432),
(16, 432),
(17, 432),
(18, 432),
(19, 432),
(20, 432),
(21, 432),
(22, 432),
(23, 432),
(24, 432),
(25, 432),
(26, 432),
(27, 432),
(28, 432),
(29, 432),
(30, 432),
(31, 432),
(50, 441),
(100, 440),
(101, 440),
(102, 440),
(103, 440),
(104, 440),
(105, 440),
(106, 440),
(107, 440),
(108, 440),
(109, 440),
(110, 440),
(111, 440),
(112, 440),
(113, 440),
(114, 440),
(200, 434),
(201, 434),
(202, 434),
(203, 434),
(204, 434),
(205, 434),
(206, 434);

-- Layouts (Templates)
INSERT INTO CONTENT_436 (CONTENT_ITEM_ID, [Title]) VALUES (1, 'Site1.Master'), (2, 'Site2.Master'), (3, 'Site3.Master');

-- Pages: the Title is the page's file, RelationMasterPage its layout
INSERT INTO CONTENT_432 (CONTENT_ITEM_ID, [Title], [RelationMasterPage], [PageName]) VALUES
(10, 'Default.aspx', 1, 'Главная'),
(11, 'Content.aspx', 1, 'О книге'),
(12, 'Answers.aspx', 1, 'Вопросы и ответы'),
(13, 'Authors.aspx', 2, 'Авторы'),
(14, 'BudgetReportingForm.aspx', 2, 'Бюджетная отчетность'),
(15, 'BuyBook.aspx', 1, 'Как купить книгу'),
(16, 'ClosedContent.aspx', 1, 'Закрытый раздел'),
(17, 'FullRegistration.aspx', 3, 'Регистрация'),
(18, 'Login.aspx', 1, 'Вход'),
(19, 'Profile.aspx', 3, 'Профиль'),
(20, 'QuickFix.aspx', 1, 'Быстрые исправления'),
(21, 'Registrations.aspx', 3, 'Регистрация'),
(22, 'ReportingForms.aspx', 2, 'Формы отчетности'),
(23, 'ReportingExtrabudgetaryFunds.aspx', 2, 'Отчетность по внебюджетным средствам'),
(24, 'ReportingFormsofChildren.aspx', 2, 'Отчетность подведомственных учреждений'),
(25, 'StatisticalReportingForms.aspx', 2, 'Статистическая отчетность'),
(26, 'Subscriber.aspx', 1, 'Подписчикам'),
(27, 'TaxReportingForms.aspx', 2, 'Налоговая отчетность'),
(28, 'ConfPassword.aspx', 1, 'Подтверждение e-mail'),
(29, 'NotFound.aspx', 1, 'Страница не найдена'),
(30, 'PopUpWindow.aspx', 1, 'Справка'),
(31, 'Navigation.aspx', 1, 'Содержание книги');

-- Controls that page parts load (path for LoadControl)
INSERT INTO CONTENT_441 (CONTENT_ITEM_ID, [Title]) VALUES
(50, '~/Controls/LoginForm.ascx');

-- Center blocks: text for guests, or a control
INSERT INTO CONTENT_440 (CONTENT_ITEM_ID, [Title], [GuestUser], [OrderBy], [IsActiv], [RelationPage], [RelationControls]) VALUES
(100, 'Default.aspx', '<h2>Бюджетные учреждения. Годовой отчет</h2><p>Электронная книга о составлении годовой отчетности бюджетных учреждений: формы, порядок заполнения, ответы на вопросы.</p>', 1, 1, 10, NULL),
(101, 'Content.aspx', '<h2>О книге</h2><p>Книга описывает состав годовой бюджетной отчетности и порядок заполнения каждой формы.</p>', 1, 1, 11, NULL),
(102, 'Answers.aspx', '<h2>Вопросы и ответы</h2><p>Ответы авторов на вопросы читателей.</p>', 1, 1, 12, NULL),
(103, 'BudgetReportingForm.aspx', '<h2>Формы бюджетной отчетности</h2><p>Перечень форм годовой бюджетной отчетности.</p>', 1, 1, 14, NULL),
(104, 'BuyBook.aspx', '<h2>Как купить книгу</h2><p>Доступ к электронной книге дает подписка, которую оформляют сотрудники издательства.</p>', 1, 1, 15, NULL),
(105, 'ClosedContent.aspx', '<h2>Закрытый раздел</h2><p>Раздел доступен подписчикам.</p>', 1, 1, 16, NULL),
(106, 'QuickFix.aspx', '<h2>Быстрые исправления</h2><p>Исправления и уточнения к тексту книги.</p>', 1, 1, 20, NULL),
(107, 'ReportingForms.aspx', '<h2>Формы отчетности</h2><p>Все формы годовой отчетности бюджетного учреждения.</p>', 1, 1, 22, NULL),
(108, 'ReportingExtrabudgetaryFunds.aspx', '<h2>Отчетность по внебюджетным средствам</h2><p>Формы отчетности о внебюджетных средствах.</p>', 1, 1, 23, NULL),
(109, 'ReportingFormsofChildren.aspx', '<h2>Отчетность подведомственных учреждений</h2><p>Формы сводной отчетности.</p>', 1, 1, 24, NULL),
(110, 'StatisticalReportingForms.aspx', '<h2>Статистическая отчетность</h2><p>Формы статистической отчетности.</p>', 1, 1, 25, NULL),
(111, 'Subscriber.aspx', '<h2>Подписчикам</h2><p>Подписчики читают книгу целиком в разделе «Содержание».</p>', 1, 1, 26, NULL),
(112, 'TaxReportingForms.aspx', '<h2>Налоговая отчетность</h2><p>Формы налоговой отчетности.</p>', 1, 1, 27, NULL),
(113, 'PopUpWindow.aspx', '<p>Справка: заполните поля, отмеченные звездочкой.</p>', 1, 1, 30, NULL),
(114, 'Login.aspx', NULL, 1, 1, 18, 50);

-- Menu
INSERT INTO CONTENT_434 (CONTENT_ITEM_ID, [Title], [RelationPage], [OrderBy]) VALUES
(200, 'Главная', 10, 1),
(201, 'О книге', 11, 2),
(202, 'Содержание книги', 31, 3),
(203, 'Формы отчетности', 22, 4),
(204, 'Вопросы и ответы', 12, 5),
(205, 'Авторы', 13, 6),
(206, 'Как купить книгу', 15, 7);

-- Registration, profile and e-mail confirmation: regions (parents with their children),
-- organisation forms, and the pages' center blocks
INSERT INTO content_item (content_item_id, content_id) VALUES
(300, 444), (301, 444), (310, 444), (311, 444), (312, 444), (313, 444),
(320, 445), (321, 445), (322, 445),
(51, 441), (52, 441), (53, 441), (54, 441),
(120, 440), (121, 440), (122, 440), (123, 440);
INSERT INTO CONTENT_444 (CONTENT_ITEM_ID, [Title], [Parent]) VALUES
(300, 'Центральный федеральный округ', NULL), (301, 'Северо-Западный федеральный округ', NULL),
(310, 'Москва', 300), (311, 'Тверская область', 300), (312, 'Санкт-Петербург', 301), (313, 'Мурманская область', 301);
INSERT INTO CONTENT_445 (CONTENT_ITEM_ID, [Title]) VALUES
(320, 'Бюджетное учреждение'), (321, 'Автономное учреждение'), (322, 'Казенное учреждение');
INSERT INTO CONTENT_441 (CONTENT_ITEM_ID, [Title]) VALUES
(51, '~/Controls/PreRegistrationControl.ascx'), (52, '~/Controls/FullRegistrationControl.ascx'),
(53, '~/Controls/ProfileControl.ascx'), (54, '~/Controls/WebUserControl1.ascx');
INSERT INTO CONTENT_440 (CONTENT_ITEM_ID, [Title], [AuthUser], [GuestUser], [OrderBy], [IsActiv], [RelationPage], [RelationControls]) VALUES
(120, 'Registrations.aspx', NULL, NULL, 1, 1, 21, 51),
(121, 'FullRegistration.aspx', NULL, NULL, 1, 1, 17, 52),
(122, 'Profile.aspx', NULL, NULL, 1, 1, 19, 53),
(123, 'ConfPassword.aspx', '<p>Спасибо! Ваш e-mail подтвержден.</p>', '<p>Код подтверждения неверен. Проверьте ссылку из письма.</p>', 1, 1, 28, 54);

-- CMS user of the upload area: login editor, password upload-2010
INSERT INTO users (user_id, login, password_hash) VALUES (1, 'editor', 'fcc47381f871cae14c440bc9255f9f8db7e0afc3bce72e935f82fcdde9ecfe3c');

-- A small book: a section, a chapter and its articles
INSERT INTO content_item (content_item_id, content_id) VALUES (400, 447), (401, 447), (402, 447), (403, 447);
INSERT INTO CONTENT_447 (CONTENT_ITEM_ID, [Title], [ParentId], [Text], [IsContainer], [SortOrder]) VALUES
(400, 'Годовой отчет 2010', NULL, '<p>Электронная книга о годовой отчетности бюджетных учреждений.</p>', 1, 10),
(401, 'Глава 1. Баланс учреждения', 400, '<p>Баланс государственного учреждения составляется на первое января года, следующего за отчетным.</p>', 1, 20),
(402, 'Статья 1.1. Нефинансовые активы', 401, '<p>Нефинансовые активы отражаются в балансе по балансовой стоимости: основные средства, нематериальные активы и материальные запасы.</p>', 0, 30),
(403, 'Статья 1.2. Обязательства', 401, '<p>Обязательства учреждения показывают расчеты с поставщиками, подрядчиками и бюджетом.</p>', 0, 40);
